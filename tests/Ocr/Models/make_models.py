#!/usr/bin/env python3
# Makes the two tiny ONNX models the OCR tests load in place of the real ones (which are not in
# the repo). Run with Debian's python3-onnx: /usr/bin/python3 make_models.py
#
# Test pages are white, with square "glyphs" in one of four ink colours:
#   'a' = yellow ink (blue channel dark), 'b' = magenta (green dark), 'c' = cyan (red dark),
#   ' ' = red (blue and green dark).
#
# tiny_det.onnx: x [1,3,H,W] BGR in [-1,1] -> [1,1,H,W] text probability: how coloured the pixel
#   is, spread by a max filter 11 high and 31 wide so a line's glyphs (or a column's, set close)
#   merge into one region.
# tiny_rec.onnx: x [N,3,48,W] -> [N,W/4,5] softmax over blank, a, b, c, space: every 4 columns,
#   the darkest value of each channel over the middle rows (19-26) decides; one dark channel is
#   its letter, two a space, white or the mid-grey padding of a batch a blank.
#   Metadata 'character' holds the dictionary "a\nb\nc" (the code adds blank and space itself).
import onnx
from onnx import TensorProto, helper, numpy_helper
import numpy as np

OPSET = [helper.make_opsetid("", 13)]


def save(graph, path, **meta):
    model = helper.make_model(graph, opset_imports=OPSET, producer_name="visualizer-tests")
    model.ir_version = 8
    for k, v in meta.items():
        model.metadata_props.add(key=k, value=v)
    onnx.checker.check_model(model)
    onnx.save(model, path)


def det():
    # Ink is colour: the spread of the channels, (max - min) / 2, so white, grey and the black
    # padding the engine adds around thin strips are not text.
    nodes = [
        helper.make_node("ReduceMax", ["x"], ["hi"], axes=[1], keepdims=1),
        helper.make_node("ReduceMin", ["x"], ["lo"], axes=[1], keepdims=1),
        helper.make_node("Sub", ["hi", "lo"], ["spread"]),
        helper.make_node("Mul", ["spread", "half"], ["ink"]),
        helper.make_node("MaxPool", ["ink"], ["rows"], kernel_shape=[11, 1], pads=[5, 0, 5, 0]),
        helper.make_node("MaxPool", ["rows"], ["prob"], kernel_shape=[1, 31], pads=[0, 15, 0, 15]),
    ]
    graph = helper.make_graph(
        nodes, "tiny_det",
        [helper.make_tensor_value_info("x", TensorProto.FLOAT, [1, 3, "h", "w"])],
        [helper.make_tensor_value_info("prob", TensorProto.FLOAT, [1, 1, "h", "w"])],
        [numpy_helper.from_array(np.array(0.5, np.float32), "half")])
    save(graph, "tiny_det.onnx")


def rec():
    beta = 60.0
    # On the darkness d per channel: blank 0.7, letter k 2*d_k - sum(d), space 2*sum(d) - 3; so
    # white and the mid-grey batch padding read as blank. Given on m = 1 - 2d, the darkest value.
    d_to_logit = np.zeros((3, 5), np.float32)
    for k in range(3):
        d_to_logit[:, 1 + k] = -beta
        d_to_logit[k, 1 + k] = beta
    d_to_logit[:, 4] = 2 * beta
    bias = np.array([0.7 * beta, 0, 0, 0, -3 * beta], np.float32)
    w = numpy_helper.from_array(-0.5 * d_to_logit, "w")
    b = numpy_helper.from_array(bias + 0.5 * d_to_logit.sum(axis=0), "b")
    nodes = [
        helper.make_node("Slice", ["x", "starts", "ends", "axes"], ["middle"]),
        helper.make_node("AveragePool", ["middle"], ["cols"], kernel_shape=[1, 4], strides=[1, 4]),
        helper.make_node("ReduceMin", ["cols"], ["m"], axes=[2], keepdims=0),
        helper.make_node("Transpose", ["m"], ["mt"], perm=[0, 2, 1]),
        helper.make_node("MatMul", ["mt", "w"], ["mw"]),
        helper.make_node("Add", ["mw", "b"], ["logits"]),
        helper.make_node("Softmax", ["logits"], ["probs"], axis=-1),
    ]
    graph = helper.make_graph(
        nodes, "tiny_rec",
        [helper.make_tensor_value_info("x", TensorProto.FLOAT, ["n", 3, 48, "w"])],
        [helper.make_tensor_value_info("probs", TensorProto.FLOAT, ["n", "t", 5])],
        [w, b, numpy_helper.from_array(np.array([19], np.int64), "starts"),
         numpy_helper.from_array(np.array([27], np.int64), "ends"),
         numpy_helper.from_array(np.array([2], np.int64), "axes")])
    save(graph, "tiny_rec.onnx", character="a\nb\nc")


det()
rec()
